/*
 * Converts a loaded PDB object model into two XML files: a device description, and a string table
 * whose file name adds "de" before the extension. WriteToLfeDD is the single public entry. It
 * opens both XmlTextWriter instances, then calls the private writers in a fixed order, and that
 * order fixes the element order in the output: identification, templates, DLL list, code list,
 * menu, then either parameter sets and write-first entries for devices, or redefine and
 * base-device-specific blocks for modules. Every text that gets an RID is written twice: as CDATA
 * in the main file and as an Entry in the string table. All RIDs pass through
 * makeUniqueRIDStringFrom, so both files share one set of unique keys. Conditioned module segments
 * are first grouped by EKZCondition value and written afterwards.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Xml;

namespace JalmeNia
{
    /// <summary>
    /// One instance holds all per-run state in its fields. Runs on the same instance share these
    /// fields, and WriteToLfeDD clears the collections before each conversion.
    /// </summary>
    public class PDBToLFEDDConverter
    {
        /// <summary>
        /// Set by the Yes/No prompt at the start of each run. When true, menu RIDs are built from
        /// the nested menu index path; otherwise they come from menueRIDCounter.
        /// </summary>
        private bool useIndexForRIDCreation = false;
        /// <summary>
        /// Running count of emitted submenus across all menu levels. It is reset in
        /// writeCodeListMenu and gives RIDs M0, M1, M2 and so on when the index mode is off.
        /// </summary>
        private int menueRIDCounter = 0;
        /// <summary>
        /// Both writeCodeList and writeParameterSetDefinition read this count. A value of zero
        /// suppresses the whole Codelist and ParameterSetDefinition elements.
        /// </summary>
        private int parameterSetCount;
        private PDB pdb;
        /// <summary>
        /// Writer for the main device description. Every private write method appends at its
        /// current position, so the order of calls determines element nesting.
        /// </summary>
        private XmlTextWriter mainWriter;
        /// <summary>
        /// Writer for the string table; only writeResourceEntry appends to it.
        /// </summary>
        private XmlTextWriter resourceWriter;
        /// <summary>
        /// Used to parse the Step and after-comma values and to format the Step value with a dot as
        /// decimal separator, independent of the current thread culture.
        /// </summary>
        private CultureInfo enCultureInfo = new CultureInfo("en-US", false);
        private CultureInfo deCultureInfo = new CultureInfo("de-DE", false);
        /// <summary>
        /// Full path of the main file without its extension, e.g. C:\out\drive for
        /// C:\out\drive.xml. The string table file is this path plus "de" plus the extension.
        /// </summary>
        private string pureNameOfMainFile;
        private string extensionOfMainFile;
        /// <summary>
        /// Full paths of both output files, listed in the success message.
        /// </summary>
        private ArrayList savedFileNames = new ArrayList();
        /// <summary>
        /// Every RID issued during one run. makeUniqueRIDStringFrom checks and extends this
        /// collection, so no RID repeats across parameters, menus, templates and indexes.
        /// </summary>
        private StringCollection usedRIDStrings = new StringCollection();

        /// <summary>
        /// Maps each EKZCondition to the list of IF segments of the main parameter block whose
        /// conditions are equal to it. EKZCondition does not override Equals or GetHashCode, so
        /// keys compare by reference, and lookups must scan the keys with IsIdenticalWith.
        /// </summary>
        private Hashtable baseDeviceSpecificSegmentList = new Hashtable();
        /// <summary>
        /// Same grouping as baseDeviceSpecificSegmentList, filled from the conditioned segments
        /// inside the redefine block.
        /// </summary>
        private Hashtable baseDeviceSpecificRedefineSegmentList = new Hashtable();
        /// <summary>
        /// Conditions in first-seen order. Hashtable key order is not insertion order, so these
        /// lists fix the order of the written BaseDeviceSpecific blocks.
        /// </summary>
        private ArrayList orderedBDSRedefine_EKZs = new ArrayList();
        private ArrayList orderedBDS_EKZs = new ArrayList();

        public PDBToLFEDDConverter()
        {
            baseDeviceSpecificSegmentList = new Hashtable();
            baseDeviceSpecificRedefineSegmentList = new Hashtable();
            orderedBDS_EKZs = new ArrayList();
            orderedBDSRedefine_EKZs = new ArrayList();
        }


        /// <summary>
        /// Asks the user how menu RIDs are built, resets run state, derives the output names,
        /// writes both XML files and reports the outcome in a message box. Exceptions thrown while
        /// creating the output files propagate to the caller. Exceptions during writing are shown
        /// in a message box and not rethrown; the writers are still closed, so partially written
        /// files remain on disk.
        /// </summary>
        public void WriteToLfeDD(PDB pdb, FileInfo fileInfo)
        {

            useIndexForRIDCreation = false;
            // Yes selects index-based menu RIDs and No selects the global counter. The choice
            // holds only for this run, because the flag is reset just above.
            if(System.Windows.Forms.DialogResult.Yes==MessageBox.Show("Use index data to create menu RID's -> Yes\n\n" +
                                                                                                "Use global menu RID counter -> No\n", "How to create RID'S for menus ???", MessageBoxButtons.YesNo) )
            {
                useIndexForRIDCreation = true;
            }

            // Clearing here keeps RIDs and condition groups left over from an earlier run on this
            // instance from forcing suffixes or adding extra blocks.
            this.savedFileNames.Clear();
            this.usedRIDStrings.Clear();
            this.baseDeviceSpecificSegmentList.Clear();
            this.orderedBDS_EKZs.Clear();
            this.baseDeviceSpecificRedefineSegmentList.Clear();
            this.orderedBDSRedefine_EKZs.Clear();

            this.pdb = pdb;
            // Example: for C:\out\drive.xml, Name is drive.xml and Extension is .xml, so p is 5
            // and pureNameOfMainFile becomes C:\out\drive.
            int p = fileInfo.Name.LastIndexOf(fileInfo.Extension);
            this.pureNameOfMainFile = fileInfo.DirectoryName + "\\" + fileInfo.Name.Substring(0, p);
            this.extensionOfMainFile = fileInfo.Extension;
          
            // The main file is created or overwritten as UTF-8. Its DeviceDescription root is
            // opened below and is not ended explicitly in this method.
            StreamWriter outStream = new StreamWriter(fileInfo.FullName, false, Encoding.UTF8);
            this.savedFileNames.Add(fileInfo.FullName);
            mainWriter = new XmlTextWriter(outStream);
            mainWriter.Formatting = Formatting.Indented;
            mainWriter.WriteStartDocument(true);
            mainWriter.WriteStartElement("DeviceDescription");

            // The string table goes to the same folder with "de" inserted before the extension,
            // e.g. C:\out\drivede.xml. Its StringTable root is likewise not ended explicitly here.
            StreamWriter deOutStream = new StreamWriter(this.pureNameOfMainFile + "de" + this.extensionOfMainFile, false, Encoding.UTF8);
            this.savedFileNames.Add(this.pureNameOfMainFile + "de" + this.extensionOfMainFile);
            resourceWriter = new XmlTextWriter(deOutStream);
            resourceWriter.Formatting = Formatting.Indented;
            resourceWriter.WriteStartDocument(true);
            resourceWriter.WriteStartElement("StringTable");

            bool success = true;
            try
            {
                // Read before any section writer runs, because writeCodeList and
                // writeParameterSetDefinition both use the field.
                this.parameterSetCount = this.pdb.ParameterSetCount;

                // Devices and modules differ in this element name and in the sections written
                // after the common part below.
                if (this.pdb.IsModule == false)
                {
                    mainWriter.WriteStartElement("Device");
                }
                else
                {
                    mainWriter.WriteStartElement("DeviceModule");
                }

                // Drive.SWIdB takes precedence over Drive.SWIdF. When neither exists, both numbers
                // stay "0".
                string externalReleaseNumber = "0";
                string externalLevelNumber = "0";
                if (this.pdb.Drive.SWIdB != null)
                {
                    externalReleaseNumber = this.pdb.Drive.SWIdB.SWRevisionMain;
                    externalLevelNumber = this.pdb.Drive.SWIdB.SWRevisionSub;
                }
                else
                {
                    if (this.pdb.Drive.SWIdF != null)
                    {
                        externalReleaseNumber = this.pdb.Drive.SWIdF.SWRevisionMain;
                        externalLevelNumber = this.pdb.Drive.SWIdF.SWRevisionSub;
                    }
                }
                mainWriter.WriteAttributeString("ExternalReleaseNumber", externalReleaseNumber);
                mainWriter.WriteAttributeString("ExternalLevelNumber", externalLevelNumber);
                mainWriter.WriteAttributeString("InternalReleaseNumber", "0");
                mainWriter.WriteAttributeString("InternalLevelNumber", "0");
                mainWriter.WriteAttributeString("Name", pdb.Drive.Name.AsString);
                // The SWID_x, SubClass and PDBId attributes belong to IdentificationPDB. Each SWID
                // attribute and SubClass is written only when the drive has that entry.
                mainWriter.WriteStartElement("IdentificationPDB");
                this.writeSWID_x("SWID_A");
                this.writeSWID_x("SWID_B");
                this.writeSWID_x("SWID_C");
                this.writeSWID_x("SWID_E");
                this.writeSWID_x("SWID_F");
                if(pdb.Drive.HasEntry("SubClass"))
                {
                    mainWriter.WriteAttributeString("SubClass", pdb.Drive.GetEntry("SubClass").AsString);
                }

                mainWriter.WriteAttributeString("PDBId", this.pdb.PDBHeader.Id.AsString);
                // These two calls close IdentificationPDB and then Device or DeviceModule.
                // Everything written afterwards is therefore a sibling of the device element under
                // DeviceDescription.
                mainWriter.WriteEndElement();
                mainWriter.WriteEndElement();
          
                // The order of these calls fixes the element order in the file. Templates are
                // written before the parameters that name them in their Template elements.
                this.writeTemplates();
                this.writeDll();
                this.writeCodeList();
                this.writeCodeListMenu();

                // Devices get ParameterSetDefinition and WriteFirst; modules get Redefine and
                // BaseDeviceSpecific instead. findConditionedSegments must run before the count
                // check and writeBaseDeviceSpecific, because it fills the two condition tables
                // they read.
                if (this.pdb.IsModule == false)
                {
                    this.writeParameterSetDefinition();
                    this.writeWriteFirst();
                }
                else
                {
                    this.findConditionedSegments();

                    if (this.pdb.Redefine != null)
                    {
                        this.writeRedefine();
                    }
                    // BaseDeviceSpecific is written only when at least one conditioned segment was
                    // registered in either table.
                    if(this.baseDeviceSpecificRedefineSegmentList.Count>0 || this.baseDeviceSpecificSegmentList.Count>0 )
                    {
                        this.writeBaseDeviceSpecific();
                    }
                }
            }
            catch (Exception pdbException)
            {
                // Any exception from the section writers lands here, including the
                // ApplicationException checks in this class and cast failures. Message, source and
                // stack trace are shown, and the success message is suppressed.
                success = false;
                MessageBox.Show(pdbException.Message + "\n\n" + pdbException.Source + "\n\n" + pdbException.StackTrace);
            }
            if (success)
            {
                string savedFilesString = "";
                foreach (string fileName in this.savedFileNames)
                {
                    savedFilesString += "\n" + fileName;
                }
                MessageBox.Show(savedFilesString + "\n\n ... saved", "Success!");
            }
            // Writers are closed before their streams, after both success and failure, with the
            // string table first.
            resourceWriter.Close();
            deOutStream.Close();
            mainWriter.Close();
            outStream.Close();
        }

        /// <summary>
        /// Decides whether a code needs its own Attributes element. It compares Access,
        /// RSPDependent and WriteAll case-insensitively with the referenced template. It returns
        /// true when a present value differs or when ParamSet2 exists at all; absent values count
        /// as matching. Example: Access "rw" against template "RW" matches, so with nothing else
        /// set the result is false and writeParameterElements omits Attributes.
        /// </summary>
        private bool attributesDifferFromTemplate(PDBSegment_Code code)
        {
            bool result = true;
            
            if (code.Access != null)
            {
                if (code.Access.AsString.ToUpper().Equals(code.ReferencedDefaultParamType.Access.AsString.ToUpper()) == false)
                {
                    result = false;
                }
            }

            // Later checks run only while all earlier ones matched; the first difference decides.
            if (result)
            {
                if (code.RSPDependent != null)
                {
                    if (code.RSPDependent.AsString.ToUpper().Equals(code.ReferencedDefaultParamType.RSPDependent.AsString.ToUpper()) == false)
                    {
                        result = false;
                    }
                }
            }

            if (result)
            {
                if (code.WriteAll != null)
                {
                    if (code.WriteAll.AsString.ToUpper().Equals(code.ReferencedDefaultParamType.WriteAll.AsString.ToUpper()) == false)
                    {
                        result = false;
                    }
                }
            }
            // A ParamSet2 entry forces Attributes regardless of the comparisons, since
            // writeAttributes is the only place that emits ParamSet2.
            if (code.ParamSet2 != null)
            {
                result = false;
            }

            // result is true when everything matched, so the negation returns true for "differs".
            return result = !result;
        }

        /// <summary>
        /// Trims trailing zeros beyond AfterCommaMax from a decimal string and keeps the original
        /// separator. It splits on '.' first, and splits on ',' only if that yields a single part.
        /// Example: "12.500" with AfterCommaMax 1 becomes "12.5", and "3,00" with 0 becomes "3".
        /// Values with no separator, with more than one separator, or with digits within the limit
        /// are returned unchanged. Without AfterCommaMax the input is returned as is.
        /// </summary>
        private string checkValue(PDBParameter pdbParameter, string valueToCheck)
        {
            string result = valueToCheck;
            if (pdbParameter.AfterCommaMax != null)
            {
                int afterCommaMax = Convert.ToInt32(pdbParameter.AfterCommaMax.AsString);
                bool commaIsSeparatorDecimalPoint = true;
                string[] valueChunks = valueToCheck.Split(new char[] { '.' });
                if (valueChunks.Length < 2)
                {
                    valueChunks = valueToCheck.Split(new char[] { ',' });
                    commaIsSeparatorDecimalPoint = false;
                }

                if (valueChunks.Length == 2)
                {
                    if (valueChunks[1].Length > afterCommaMax)
                    {
                        //make sure value is really a multiple of desired after comma max
                        for (int i = valueChunks[1].Length; i > afterCommaMax; i--)
                        {
                            // Walks from the last digit back to the first digit beyond the limit.
                            // For "12.56" with limit 1 it reaches '6' and throws, because dropping
                            // that digit would change the value.
                            if (valueChunks[1][i - 1] != '0')
                            {
                                throw new ApplicationException("Error while correcting after comma values: non-zero characters found!");
                            }
                        }
                        result = valueChunks[0];
                        // With a limit of 0 only the integer part remains and the separator is
                        // dropped.
                        if (afterCommaMax > 0)
                        {
                            if (commaIsSeparatorDecimalPoint)
                            {
                                result += '.' + valueChunks[1].Substring(0, afterCommaMax);
                            }
                            else
                            {
                                result += ',' + valueChunks[1].Substring(0, afterCommaMax);
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Registers every conditioned IF segment of the main parameter block, then those of each
        /// Params child of the redefine block, in source order. The casts to PDBSegment_IF are
        /// direct, so a conditioned child of another type throws InvalidCastException, which
        /// WriteToLfeDD reports. Redefine children that are not Params are skipped.
        /// </summary>
        private void findConditionedSegments()
        {
            for (int i = 0; i < this.pdb.Params.ConditionedChildSegmentCount; i++)
            {
                PDBSegment_IF pdbSegmentIf = (PDBSegment_IF)this.pdb.Params.GetConditionedChildSegmentByIndex(i);
                this.registerIF_Segment(pdbSegmentIf,false);
            }

            if (this.pdb.Redefine != null)
            {
                for (int j = 0; j < this.pdb.Redefine.ChildSegmentCount; j++)
                {
                    PDBSegment_Params pdbSegmentParams = this.pdb.Redefine.GetChildSegmentByIndex(j) as PDBSegment_Params;
                    if (pdbSegmentParams != null)
                    {
                        for (int i = 0; i < pdbSegmentParams.ConditionedChildSegmentCount; i++)
                        {
                            PDBSegment_IF pdbSegmentIf = (PDBSegment_IF)pdbSegmentParams.GetConditionedChildSegmentByIndex(i);
                            this.registerIF_Segment(pdbSegmentIf, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a RID not yet issued in this run and records it. Each "C-" is first replaced by
        /// "Cminus", e.g. "C-5_N" becomes "Cminus5_N". If the name is taken, "_001", "_002" and so
        /// on are appended until a free name is found: a second "C10_N" becomes "C10_N_001" and a
        /// third "C10_N_002". StringCollection.Contains searches linearly, so the cost grows with
        /// the number of RIDs issued.
        /// </summary>
        private string makeUniqueRIDStringFrom(string ridString)
        {
            ridString = ridString.Replace("C-", "Cminus");
            string result = ridString;
            int uniqueCounter = 1;
            while (this.usedRIDStrings.Contains(result))
            {
                result = ridString + "_" + uniqueCounter.ToString("000");
                uniqueCounter++;
            }
            this.usedRIDStrings.Add(result);
            return result;
        }

        /// <summary>
        /// Adds one IF segment to the condition table for the main block or the redefine block,
        /// grouping segments whose conditions are equal by value. The first segment with a new
        /// condition creates both the table entry and its place in the ordered list, so blocks
        /// appear in first-seen order.
        /// </summary>
        private void registerIF_Segment(PDBSegment_IF PDBSegment_IF,bool isRedefine)
        {
            ArrayList refOrderedBDS_EKZList;
            Hashtable refReferencedSegmentList;
            if (isRedefine)
            {
                refReferencedSegmentList = this.baseDeviceSpecificRedefineSegmentList;
                refOrderedBDS_EKZList = this.orderedBDSRedefine_EKZs;
            }
            else
            {
                refReferencedSegmentList = this.baseDeviceSpecificSegmentList;
                refOrderedBDS_EKZList = this.orderedBDS_EKZs;
            }
            EKZCondition tmpEKZ = new EKZCondition(PDBSegment_IF);
            // An IF whose children are all in ELSE is stored under the opposite condition, e.g. IF
            // ... == k with only an ELSE part is registered as != k. Only == and != can be
            // inverted.
            if (PDBSegment_IF.ChildSegmentCount == 0 && PDBSegment_IF.ElseSegment != null)
            {
                if (tmpEKZ.Operator.Equals("!="))
                {
                    tmpEKZ.Operator = "==";
                }
                else
                {
                    if (tmpEKZ.Operator.Equals("=="))
                    {
                        tmpEKZ.Operator = "!=";
                    }
                    else
                    {
                        throw new ApplicationException("Current implementation only supports operator \"==\" and operator \"!=\"");
                    }
                }
            }
            // An IF with children in both parts cannot be expressed as one condition and aborts
            // the conversion. An IF with neither part keeps its operator and is still registered.
            if (PDBSegment_IF.ChildSegmentCount > 0 && PDBSegment_IF.ElseSegment != null)
            {
                throw new ApplicationException("Current implementation only supports \n" +
                                                                   " either filled THEN segment \n" +
                                                                   " or \n" +
                                                                   " filled ELSE segment");
                
            }
            // Linear search by value: Hashtable lookup cannot find an equal condition, because
            // keys compare by reference.
            bool done = false;
            foreach (EKZCondition condition in refReferencedSegmentList.Keys)
            {
                if (condition.IsIdenticalWith(tmpEKZ))
                {
                    ((ArrayList)refReferencedSegmentList[condition]).Add(PDBSegment_IF);
                    done = true;
                    break;
                }
            }
            if (!done)
            {
                ArrayList newConditionSegmentList = new ArrayList();
                newConditionSegmentList.Add(PDBSegment_IF);
                // The Hashtable key and the entry in the ordered list are the same object.
                // writeBaseDeviceSpecific looks up the tables by condition value with items
                // taken from the ordered lists.
                refReferencedSegmentList.Add(tmpEKZ, newConditionSegmentList);
                refOrderedBDS_EKZList.Add(tmpEKZ);
            }
        }

        /// <summary>
        /// Writes the Attributes element from the parameter's own or template entries. AccessRead
        /// is true for any Access value starting with R. AccessWrite is true only for the six
        /// listed values, so "RW" yields read true and write false. CinhDependend is true for
        /// RSP_dependent "1" and NoTransfer for WriteAll "0". PlcStopDependend and Invisible are
        /// always false.
        /// </summary>
        private void writeAttributes(PDBParameter pdbParameter)
        {
            mainWriter.WriteStartElement("Attributes");
            bool aIsSet = false;
            PDBEntry attributeEntry = pdbParameter.GetOwnOrReferencedEntry("Access");
            if (attributeEntry != null)
            {
                if (attributeEntry.AsString.ToUpper().StartsWith("R"))
                {
                    aIsSet = true;
                }
            }
            // bool.ToString gives "True" or "False"; ToLower turns these into the lowercase "true"
            // and "false" form.
            mainWriter.WriteAttributeString("AccessRead", aIsSet.ToString().ToLower());
            aIsSet = false;
            if (attributeEntry != null)
            {
                if (attributeEntry.AsString.ToUpper().Equals("WA") ||
                    attributeEntry.AsString.ToUpper().Equals("RWA") ||
                    attributeEntry.AsString.ToUpper().Equals("WG") ||
                    attributeEntry.AsString.ToUpper().Equals("RWG") ||
                    attributeEntry.AsString.ToUpper().Equals("WP") ||
                    attributeEntry.AsString.ToUpper().Equals("RWP"))
                {
                    aIsSet = true;
                }
            }
            mainWriter.WriteAttributeString("AccessWrite", aIsSet.ToString().ToLower());
            aIsSet = false;
            attributeEntry = pdbParameter.GetOwnOrReferencedEntry("RSP_dependent");
            if (attributeEntry != null)
            {
                if (attributeEntry.AsString.Equals("1"))
                {
                    aIsSet = true;
                }
            }
            mainWriter.WriteAttributeString("CinhDependend", aIsSet.ToString().ToLower());
            aIsSet = false;
            mainWriter.WriteAttributeString("PlcStopDependend", aIsSet.ToString().ToLower());
            aIsSet = false;
            attributeEntry = pdbParameter.GetOwnOrReferencedEntry("WriteAll");
            if (attributeEntry != null)
            {
                if (attributeEntry.AsString.Equals("0"))
                {
                    aIsSet = true;
                }
            }
            mainWriter.WriteAttributeString("NoTransfer", aIsSet.ToString().ToLower());
            aIsSet = false;
            mainWriter.WriteAttributeString("Invisible", aIsSet.ToString().ToLower());

            // ParamSet2 is written only when the entry exists, and is true unless the entry is
            // exactly "0".
            aIsSet = true;
            if (pdbParameter.ParamSet2 != null)
            {
                if (pdbParameter.ParamSet2.AsString.Equals("0"))
                {
                    aIsSet = false;
                }
                mainWriter.WriteAttributeString("ParamSet2", aIsSet.ToString().ToLower());
            }
            mainWriter.WriteEndElement();
        }
        /// <summary>
        /// Writes one BaseDeviceSpecific element per distinct condition: first all main-block
        /// conditions in first-seen order, then redefine conditions that have no equal main
        /// condition. Each block holds the EKZCondition and the Codelists of the matching main
        /// segments. If redefine segments match, it also holds a Redefine element with theirs. The
        /// block position i is added to every RID, so code 300 in the third block gets
        /// "C300_N_Bds2".
        /// </summary>
        private void writeBaseDeviceSpecific()
        {
            ArrayList ordered_EKZs = new ArrayList();
            // ordered_EKZs refers to the orderedBDS_EKZs field itself, so the redefine-only
            // conditions appended below stay in that list until the next run clears it.
            ordered_EKZs = this.orderedBDS_EKZs;
            for (int i = 0; i < this.orderedBDSRedefine_EKZs.Count; i++)
            {
                EKZCondition redefineEKZCondition = (EKZCondition)this.orderedBDSRedefine_EKZs[i];
                // Conditions are matched by value, so a redefine condition equal to a main
                // condition shares its block.
                if (this.findSegmentListFor(this.baseDeviceSpecificSegmentList, redefineEKZCondition) == null)
                {
                    ordered_EKZs.Add(redefineEKZCondition);
                }
            }
            for (int i = 0; i < ordered_EKZs.Count; i++)
            {
                EKZCondition ekzCondition = (EKZCondition)ordered_EKZs[i];
                mainWriter.WriteStartElement("BaseDeviceSpecific");
                mainWriter.WriteStartElement("EKZCondition");
                // Mask, Operator and Key come from the shortened strings stored by the
                // EKZCondition constructor, not the raw IF expressions.
                mainWriter.WriteAttributeString("Mask", ekzCondition.FirstExpression);
                mainWriter.WriteAttributeString("Operator", ekzCondition.Operator);
                mainWriter.WriteAttributeString("Key", ekzCondition.SecondExpression);
                mainWriter.WriteEndElement();
                // A condition may exist in only one of the two tables. The lookup yields null
                // for the missing side, and that side is skipped.
                ArrayList thenList = this.findSegmentListFor(baseDeviceSpecificSegmentList, ekzCondition);
                if (thenList != null)
                {
                    foreach (PDBSegment_IF pdbSegmentIf in thenList)
                    {
                        // The THEN and ELSE children of every segment sharing this condition go
                        // into the same block, one Codelist per part.
                        this.writeChildSegmentsOf(pdbSegmentIf, "_Bds" + i);
                    }
                }
                ArrayList redefineThenList = this.findSegmentListFor(baseDeviceSpecificRedefineSegmentList, ekzCondition);
                if (redefineThenList != null)
                {
                    // Redefine segments for this condition are nested in their own Redefine
                    // element inside the block.
                    mainWriter.WriteStartElement("Redefine");
                    foreach (PDBSegment_IF pdbSegmentIf in redefineThenList)
                    {
                        this.writeChildSegmentsOf(pdbSegmentIf, "_Bds" + i);
                    }
                    mainWriter.WriteEndElement();
                }
                
                mainWriter.WriteEndElement();
            }
        }
        /// <summary>
        /// Returns the segment list of the first key equal by value to the given condition, or null
        /// when none matches. Plain Hashtable indexing would compare these keys by reference.
        /// </summary>
        private ArrayList findSegmentListFor(Hashtable segmentList, EKZCondition condition)
        {
            foreach (EKZCondition key in segmentList.Keys)
            {
                if (key.IsIdenticalWith(condition))
                {
                    return (ArrayList)segmentList[key];
                }
            }
            return null;
        }
        /// <summary>
        /// Writes the parameters once per parameter set, each set shifted by 2000: code 17 appears
        /// as 17 in set 1 and as 2017 in set 2. Codes whose ParamSet2 is "0" appear only in set 1.
        /// Index parameters follow inside the same Codelist. With a parameter set count of 0,
        /// nothing is written, including the index parameters.
        /// </summary>
        private void writeCodeList()
        {
            if (this.parameterSetCount > 0)
            {
                mainWriter.WriteStartElement("Codelist");
                bool doWrite;
                int baseIndex=0;
                for (int setCode = 1; setCode <= this.parameterSetCount; setCode++)
                {
                    baseIndex = (setCode - 1) * 2000;
                    for (int i = 0; i < this.pdb.Params.ChildSegmentCount; i++)
                    {
                        // Every child of Params is cast directly to PDBSegment_Code, so a child of
                        // another type throws and aborts the run.
                        PDBSegment_Code code = (PDBSegment_Code) this.pdb.Params.GetChildSegmentByIndex(i);
                        doWrite = true;
                        // The ParamSet2 check applies to every set after the first, not only to
                        // set 2.
                        if (setCode > 1 && code.ParamSet2!=null && code.ParamSet2.AsString.ToUpper().Equals("0"))
                        {
                           doWrite = false;
                        }
                        if (doWrite)
                        {
                            // No RID fragment is passed; the set offset alone keeps the RIDs
                            // apart, e.g. "C17_N" and "C2017_N".
                            this.writeParameter(code, baseIndex + code.Code, "");
                        }
                    }
                }

                if (this.pdb.IndexParameters != null)
                {
                    if (0 < this.pdb.IndexParameters.ChildSegmentCount)
                    {
                        this.writeIndexParamsToCodeList();
                    }
                }
                mainWriter.WriteEndElement();
            }
        }
        /// <summary>
        /// Resets the menu counter so counter-based RIDs start at M0 in each run, then writes the
        /// menu tree recursively under CodeListMenu.
        /// </summary>
        private void writeCodeListMenu()
        {
            if (this.pdb.Menue != null)
            {
                this.menueRIDCounter = 0;
                mainWriter.WriteStartElement("CodeListMenu");
                this.writePDBMenue(this.pdb.Menue, null);
                mainWriter.WriteEndElement();
            }
        }
        /// <summary>
        /// Writes one Lib element per DLL entry in the order of OrderedEntryKeyList. Its items are
        /// unboxed directly to int, so they must be boxed ints.
        /// </summary>
        private void writeDll()
        {
            if (this.pdb.Dll != null)
            {
                if (this.pdb.Dll.EntryCount > 0)
                {
                    mainWriter.WriteStartElement("DLL");
                    for (int i = 0; i < this.pdb.Dll.EntryCount; i++)
                    {
                        mainWriter.WriteStartElement("Lib");
                        int id = (int)this.pdb.Dll.OrderedEntryKeyList[i];
                        mainWriter.WriteAttributeString("Id", id.ToString());
                        mainWriter.WriteAttributeString("File", this.pdb.Dll.GetEntry(id).AsString);
                        mainWriter.WriteEndElement();
                    }
                    mainWriter.WriteEndElement();
                }
            }
        }
        /// <summary>
        /// Writes one Parameter element for a code under the given number, which already includes
        /// any parameter-set offset. The type follows this precedence: select texts or a select
        /// reference give AllowedValueList; bit texts or BitCoded "1" give Bitfield; a data type
        /// containing STRING gives String; anything else is LinearValue. The name text goes to both
        /// files under RID "C{number}_N{fragment}", e.g. "C2017_N" or "C120_N_Rdf".
        /// </summary>
        private void writeParameter(PDBSegment_Code code, int correctedCodeNumber, string additionalRIDFragment)
        {
            string ridString = "";
            mainWriter.WriteStartElement("Parameter");
            mainWriter.WriteAttributeString("CodeNumber", Convert.ToString(correctedCodeNumber));

            string parameterType = "LinearValue";
            if (code.SelTxtCount > 0 || code.HasSelTxtRef)
            {
                parameterType = "AllowedValueList";
            }
            else if (code.BitTxtCount > 0 || (code.BitCoded != null && code.BitCoded.AsString.Equals("1")))
            {
                parameterType = "Bitfield";
            }
            else if (code.GetOwnOrReferencedEntry("DataType").AsString.ToUpper().IndexOf("STRING") >= 0)
            {
                parameterType = "String";
            }
            mainWriter.WriteAttributeString("ParameterType", parameterType);
            mainWriter.WriteStartElement("Template");
            mainWriter.WriteAttributeString("Name", code.ParamType.AsString);
            mainWriter.WriteEndElement();
            // A select reference adds a second Template naming the select-text template written by
            // writeSelTxtGroup.
            if (code.HasSelTxtRef)
            {
                mainWriter.WriteStartElement("Template");
                mainWriter.WriteAttributeString("Name", code.SelTxtRef.AsString);
                mainWriter.WriteEndElement();
            }
            mainWriter.WriteStartElement("ParameterName");
            ridString = makeUniqueRIDStringFrom("C" + Convert.ToString(correctedCodeNumber) + "_N" + additionalRIDFragment);
            mainWriter.WriteAttributeString("RID", ridString);
            mainWriter.WriteCData(code.GetText(0));
            mainWriter.WriteEndElement();
            this.writeResourceEntry(ridString, code.GetText(0));
            this.writeParameterElements(code, parameterType, correctedCodeNumber, additionalRIDFragment);
            mainWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes the child elements shared by codes, indexes and parameter templates in a fixed
        /// order: Subcode, DataType, DisplayFactor, Step, Unit, SelectList, Limits, BitFieldText,
        /// DefaultValues, Attributes, SubcodeDescription, PostChangeFunction. Which elements appear
        /// depends on whether the parameter is a code, an index or neither, on pdbParameterType,
        /// and on which entries exist. For templates the code number is 0, so their select-text
        /// RIDs start with "C0_V_" and rely on the uniqueness suffix.
        /// </summary>
        private void writeParameterElements(PDBParameter pdbParameter,string pdbParameterType, int correctedCodeNumber, string additionalRIDFragment)
        {
            string ridString = "";
            bool isCodeNotIndex = false;
            PDBSegment_Code code = pdbParameter as PDBSegment_Code;
            if (code != null)
            {
                isCodeNotIndex = true;
            }

            bool haveIndexSegment = false;
            PDBSegment_Index index = pdbParameter as PDBSegment_Index;
            if (index != null)
            {
                haveIndexSegment = true;
            }

            PDBEntry entry;
            // Both factors default to 1 and are read from own or template entries. The
            // DisplayFactor element below is written only if the parameter's
            // DisplayFactorNumerator or DisplayFactorDenominator is set.
            int displayFactorNom = 1;
            entry = pdbParameter.GetOwnOrReferencedEntry("DisplayFactorNum");
            if (entry != null)
            {
                displayFactorNom = Convert.ToInt32(entry.AsString);
            }
            int displayFactorDenom = 1;
            entry = pdbParameter.GetOwnOrReferencedEntry("DisplayFactorDenom");
            if (entry != null)
            {
                displayFactorDenom = Convert.ToInt32(entry.AsString);
            }
            if (isCodeNotIndex)
            {
                if (code.IsArray)
                {
                    mainWriter.WriteStartElement("Subcode");
                    mainWriter.WriteAttributeString("Number", code.ArrayElementCount.AsString);
                    mainWriter.WriteEndElement();
                }
            }

            // Data type names are matched by prefix after upper-casing, e.g. "Unsigned16" gives
            // UNSIGNED_16. Any unmatched name falls back to INTEGER_32.
            entry = pdbParameter.DataType;
            if (entry != null)
            {
                int CANOpenCodeDataLength = -1;
                mainWriter.WriteStartElement("DataType");
                PDBEntry entryTemp = pdbParameter.DataTypeLen;
                // A DataTypeLen that does not parse as an integer is ignored, and no
                // DataByteLength attribute is written.
                if (entryTemp != null)
                {
                    try
                    {
                        CANOpenCodeDataLength = Convert.ToInt32(entryTemp.AsString);
                        mainWriter.WriteAttributeString("DataByteLength", CANOpenCodeDataLength.ToString());
                    }
                    catch { }
                }
                string outputDataType = "INTEGER_32";
                if (entry.AsString.ToUpper().StartsWith("UNSIGNED8"))
                {
                    outputDataType = "UNSIGNED_8";
                }
                else if (entry.AsString.ToUpper().StartsWith("UNSIGNED16"))
                {
                    outputDataType = "UNSIGNED_16";
                }
                else if (entry.AsString.ToUpper().StartsWith("UNSIGNED32"))
                {
                    outputDataType = "UNSIGNED_32";
                }
                else if (entry.AsString.ToUpper().StartsWith("INTEGER8"))
                {
                    outputDataType = "INTEGER_8";
                }
                else if (entry.AsString.ToUpper().StartsWith("INTEGER16"))
                {
                    outputDataType = "INTEGER_16";
                }
                else if (entry.AsString.ToUpper().StartsWith("INTEGER32"))
                {
                    outputDataType = "INTEGER_32";
                }
                else if (entry.AsString.ToUpper().StartsWith("VISIBLE-STRING"))
                {
                    outputDataType = "VISIBLE_STRING";
                }
                else if (entry.AsString.ToUpper().StartsWith("OCTET-STRING"))
                {
                    outputDataType = "OCTET_STRING";
                }
                mainWriter.WriteAttributeString("Type", outputDataType);
                mainWriter.WriteEndElement();
            }

            if (pdbParameterType.ToUpper().Equals("LINEARVALUE") || pdbParameterType.ToUpper().Equals("ALLOWEDVALUELIST"))
            {
                if (pdbParameter.DisplayFactorNumerator != null || pdbParameter.DisplayFactorDenominator != null)
                {
                    mainWriter.WriteStartElement("DisplayFactor");
                    mainWriter.WriteAttributeString("Nominator", displayFactorNom.ToString());
                    mainWriter.WriteAttributeString("Denominator", displayFactorDenom.ToString());
                    mainWriter.WriteEndElement();
                }
            }
            // Step is the smaller of 10 to the power of minus AfterCommaMax and the Step entry;
            // both default to 1. Example: AfterCommaMax 2 and Step 0.5 give 0.01, and no
            // AfterCommaMax with Step 5 gives 1. A result of 0 or less writes no Step element.
            if (pdbParameterType.ToUpper().Equals("LINEARVALUE"))
            {
                double digitsAfterComma = 1;
                if (pdbParameter.AfterCommaMax != null)
                {
                    string afterCommaMax = pdbParameter.AfterCommaMax.AsString.Replace(",", ".");
                    digitsAfterComma = 1 / Math.Pow(10, Convert.ToInt32(afterCommaMax, this.enCultureInfo));
                }
                double stepSize = 1;
                if (pdbParameter.Step != null)
                {
                    stepSize = Convert.ToDouble(pdbParameter.Step.AsString.Replace(",", "."), this.enCultureInfo);
                }
                double resultingSize = Math.Min(digitsAfterComma, stepSize);
                if (resultingSize > 0)
                {
                    mainWriter.WriteStartElement("Step");
                    mainWriter.WriteAttributeString("Value", Convert.ToString(resultingSize, enCultureInfo));
                    mainWriter.WriteEndElement();
                }
            }
            // Units exist only for codes and use RIDs of the form "C{number}_U{fragment}".
            if (isCodeNotIndex)
            {
                entry = pdbParameter.GetOwnOrReferencedEntry("Unit");
                if (entry != null)
                {
                    mainWriter.WriteStartElement("Unit");
                    ridString = this.makeUniqueRIDStringFrom("C" + correctedCodeNumber.ToString() + "_U" + additionalRIDFragment);
                    mainWriter.WriteAttributeString("RID", ridString);
                    mainWriter.WriteCData(entry.AsString);
                    mainWriter.WriteEndElement();
                    this.writeResourceEntry(ridString, entry.AsString);
                }
            }
            // Select texts keep the parameter's own order and use RIDs
            // "C{number}_V_{key}{fragment}", with the key as Value. Each text also goes to the
            // string table.
            if (pdbParameter.SelTxtCount > 0)
            {
                if (pdbParameter.SelTxtCount > 0)
                {
                    mainWriter.WriteStartElement("SelectList");
                    for (int i = 0; i < pdbParameter.SelTxtCount; i++)
                    {
                        mainWriter.WriteStartElement("SelectText");
                        ridString = this.makeUniqueRIDStringFrom("C" + correctedCodeNumber.ToString() + "_V_" + pdbParameter.GetSelTxtKey(i) + additionalRIDFragment);
                        mainWriter.WriteAttributeString("RID", ridString);
                        int selTextKey = pdbParameter.GetSelTxtKey(i);
                        mainWriter.WriteAttributeString("Value", selTextKey.ToString());
                        mainWriter.WriteCData(pdbParameter.GetSelTxtByIndex(i));
                        this.writeResourceEntry(ridString, pdbParameter.GetSelTxtByIndex(i));
                        mainWriter.WriteEndElement();
                    }
                    mainWriter.WriteEndElement();
                }
            }

            // Limits are written only for plain numeric parameters: no select list or reference,
            // not bit coded, and both LoLimit and HiLimit must resolve. Each limit is trimmed by
            // checkValue and its comma replaced with a dot, so "0,50" with AfterCommaMax 1 becomes
            // "0.5".
            if (pdbParameter.LOLimit != null || pdbParameter.HILimit != null)
            {
                if (pdbParameter.SelTxtRef == null && pdbParameter.SelTxtCount == 0)
                {
                    if (pdbParameter.BitCoded == null || pdbParameter.BitCoded.AsString.Equals("0"))
                    {
                        entry = pdbParameter.GetOwnOrReferencedEntry("LoLimit");
                        if (entry != null)
                        {
                            string lowLimit = this.checkValue(pdbParameter,entry.AsString).Replace(",", ".");
                            entry = pdbParameter.GetOwnOrReferencedEntry("HiLimit");
                            if (entry != null)
                            {
                                string highLimit = this.checkValue(pdbParameter, entry.AsString).Replace(",", ".");
                                mainWriter.WriteStartElement("Limits");
                                mainWriter.WriteAttributeString("LowLimit", lowLimit);
                                mainWriter.WriteAttributeString("HighLimit", highLimit);
                                mainWriter.WriteEndElement();
                            }
                        }
                    }
                }
            }
            if (isCodeNotIndex)
            {
                // Bit texts use the key as BitPos and RIDs of the form
                // "C{number}_B_{key}{fragment}".
                if (pdbParameter.BitTxtCount > 0)
                {
                    mainWriter.WriteStartElement("BitFieldText");
                    for (int j = 0; j < pdbParameter.BitTxtCount; j++)
                    {
                        mainWriter.WriteStartElement("BitText");
                        mainWriter.WriteAttributeString("BitPos", pdbParameter.GetBitTxtKey(j).ToString());
                        ridString = this.makeUniqueRIDStringFrom("C" + correctedCodeNumber.ToString() + "_B_" + pdbParameter.GetBitTxtKey(j) + additionalRIDFragment);
                        mainWriter.WriteAttributeString("RID", ridString);
                        mainWriter.WriteCData(pdbParameter.GetBitTxtByIndex(j));
                        mainWriter.WriteEndElement();
                        this.writeResourceEntry(ridString, pdbParameter.GetBitTxtByIndex(j));
                    }
                    mainWriter.WriteEndElement();
                }
            }

            // String codes get no DefaultValues. For an array, each subcode takes the first
            // non-blank value from: its own subcode value, the template's subcode value, its own
            // value 0, the template's value 0. If all are blank, the conversion aborts. Example: a
            // three-element array whose only value is its own value 0 of "5" writes "5" for
            // subcodes 1 to 3.
            if (isCodeNotIndex)
            {
                if (code.GetOwnOrReferencedEntry("DataType").AsString.ToUpper().IndexOf("STRING") < 0)
                {
                    mainWriter.WriteStartElement("DefaultValues");
                    string valueToWrite;
                    if (code.IsArray)
                    {
                        int subCodeCount = Convert.ToInt32(code.ArrayElementCount.AsString);
                        for (int i = 1; i <= subCodeCount; i++)
                        {
                            mainWriter.WriteStartElement("Value");
                            mainWriter.WriteAttributeString("Subcode", i.ToString());
                            if (code.HasValue(i) && !code.GetValue(i).Trim().Equals(""))
                            {
                                valueToWrite = code.GetValue(i);
                            }
                            else if (code.ReferencedDefaultParamType.HasValue(i) &&
                                     !code.ReferencedDefaultParamType.GetValue(i).Trim().Equals(""))
                            {
                                valueToWrite = code.ReferencedDefaultParamType.GetValue(i);
                            }
                            else if (code.HasValue(0) && !code.GetValue(0).Trim().Equals(""))
                            {
                                valueToWrite = code.GetValue(0);
                            }
                            else if (code.ReferencedDefaultParamType.HasValue(0) &&
                                     !code.ReferencedDefaultParamType.GetValue(0).Trim().Equals(""))
                            {
                                valueToWrite = code.ReferencedDefaultParamType.GetValue(0);
                            }
                            else
                            {
                                throw new ApplicationException("No valid DefaultValue found for Code " + correctedCodeNumber.ToString() + " : " + i.ToString());
                            }

                            //more decimal digits may be defined as after comma digits in templates... adjust this!
                            mainWriter.WriteString(this.checkValue(pdbParameter, valueToWrite).Replace(",", "."));
                            mainWriter.WriteEndElement();
                        }
                    }
                    else
                    {
                        // A scalar uses subcode 0 and prefers its own value over the template
                        // value.
                        mainWriter.WriteStartElement("Value");
                        mainWriter.WriteAttributeString("Subcode", "0");
                        if (code.HasValue(0) && !code.GetValue(0).Trim().Equals(""))
                        {
                            valueToWrite = code.GetValue(0);
                        }
                        else if (code.ReferencedDefaultParamType.HasValue(0) &&
                                 !code.ReferencedDefaultParamType.GetValue(0).Trim().Equals(""))
                        {
                            valueToWrite = code.ReferencedDefaultParamType.GetValue(0);
                        }
                        else
                        {
                            throw new ApplicationException("No valid DefaultValue found for Code " + correctedCodeNumber.ToString());
                        }

                        //more decimal digits may be defined as after comma digits in templates... adjust this!
                        mainWriter.WriteString(this.checkValue(pdbParameter,valueToWrite).Replace(",", "."));
                        mainWriter.WriteEndElement();
                    }

                    mainWriter.WriteEndElement();
                }
            }

            // Indexes and templates always get Attributes; codes get them only when
            // attributesDifferFromTemplate finds a difference from their template.
            if (isCodeNotIndex==false || (isCodeNotIndex && this.attributesDifferFromTemplate(code)))
            {
                this.writeAttributes(pdbParameter);
            }

            if (isCodeNotIndex)
            {
                // Each array subcode gets a description: its own text for that subcode, else its
                // own text 0, else the template's text 0. The RID is
                // "C{number}_S_{subcode}{fragment}".
                if (code.IsArray)
                {
                    mainWriter.WriteStartElement("SubcodeDescription");
                    int subCodeCount = Convert.ToInt32(code.ArrayElementCount.AsString);
                    string outputString;
                    for (int i = 1; i <= subCodeCount; i++)
                    {
                        mainWriter.WriteStartElement("SubcodeText");
                        mainWriter.WriteAttributeString("Subcode", i.ToString());
                        ridString = this.makeUniqueRIDStringFrom("C" + correctedCodeNumber.ToString() + "_S_" + i + additionalRIDFragment);
                        mainWriter.WriteAttributeString("RID", ridString);
                        outputString = "";
                        if (pdbParameter.HasText(i))
                        {
                            outputString = pdbParameter.GetText(i);
                        }
                        else if (pdbParameter.HasText(0))
                        {
                            outputString = pdbParameter.GetText(0);
                        }
                        else
                        {
                            outputString = code.ReferencedDefaultParamType.GetText(0);
                        }
                        mainWriter.WriteCData(outputString);
                        mainWriter.WriteEndElement();
                        this.writeResourceEntry(ridString, outputString);
                    }
                    mainWriter.WriteEndElement();
                }
            }

            // Array indexes get the same subcode descriptions, falling back to the index's own
            // template text.
            if (haveIndexSegment)
            {
                if (index.IsArray)
                {
                    mainWriter.WriteStartElement("SubcodeDescription");
                    int subCodeCount = Convert.ToInt32(index.ArrayElementCount.AsString);
                    string outputString;
                    for (int i = 1; i <= subCodeCount; i++)
                    {
                        mainWriter.WriteStartElement("SubcodeText");
                        mainWriter.WriteAttributeString("Subcode", i.ToString());
                        ridString = this.makeUniqueRIDStringFrom("C" + correctedCodeNumber.ToString() + "_S_" + i + additionalRIDFragment);
                        mainWriter.WriteAttributeString("RID", ridString);
                        outputString = "";
                        if (pdbParameter.HasText(i))
                        {
                            outputString = pdbParameter.GetText(i);
                        }
                        else if (pdbParameter.HasText(0))
                        {
                            outputString = pdbParameter.GetText(0);
                        }
                        else
                        {
                            outputString = index.ReferencedDefaultParamType.GetText(0);
                        }
                        mainWriter.WriteCData(outputString);
                        mainWriter.WriteEndElement();
                        this.writeResourceEntry(ridString, outputString);
                    }
                    mainWriter.WriteEndElement();
                }
            }

            // The post-change function is a number pair: the first number goes to Lib and the
            // second to Call.
            if (pdbParameter.PostChangeFunction != null)
            {
                PDBPairOfNumbers postFunction = pdbParameter.PostChangeFunction as PDBPairOfNumbers;
                mainWriter.WriteStartElement("PostChangeFunction");
                mainWriter.WriteAttributeString("Lib", postFunction.FirstNumber.ToString());
                mainWriter.WriteAttributeString("Call", postFunction.SecondNumber.ToString());
                mainWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Declares the code range of each parameter set in blocks of 2000, matching the offsets
        /// writeCodeList applies: set 1 spans 0 to 1999, set 2 spans 2000 to 3999.
        /// </summary>
        private void writeParameterSetDefinition()
        {
            if (this.parameterSetCount > 0)
            {
                mainWriter.WriteStartElement("ParameterSetDefinition");
                for (int setCode = 1; setCode <= this.parameterSetCount; setCode++)
                {
                    mainWriter.WriteStartElement("ParameterSet");
                    mainWriter.WriteAttributeString("MinIndex", Convert.ToString((setCode - 1) * 2000));
                    mainWriter.WriteAttributeString("MaxIndex", Convert.ToString((setCode - 1) * 2000 + 1999));
                    mainWriter.WriteAttributeString("ParSetId", setCode.ToString());
                    mainWriter.WriteEndElement();
                }
                mainWriter.WriteEndElement();
            }
        }
        /// <summary>
        /// Writes one SubMenu per menu item that has parameter references, the All flag, a range or
        /// a submenu. Other items are skipped and do not use up an index. Indexes start at 100 in
        /// each menu and rise by 100. In index mode RIDs nest: top-level items get "M100" and
        /// "M200", and the first child of M100 gets "M100100". In counter mode RIDs follow the
        /// global counter in depth-first order: "M0", "M1" and so on.
        /// </summary>
        private void writePDBMenue(PDBSegment_Menue menue,string parentRID)
        {
            string menuRID = "";
            int menuIndex = 100;
            for (int i = 0; i < menue.ChildSegmentCount; i++)
            {
                PDBSegment_MenueItem menuItem = menue.GetChildSegmentByIndex(i) as PDBSegment_MenueItem;
                if (menuItem != null)
                {
                    if (menuItem.HasParameterReferences || menuItem.All || menuItem.HasSubMenue || menuItem.Range != null)
                    {
                        mainWriter.WriteStartElement("SubMenu");
                        mainWriter.WriteAttributeString("Index", menuIndex.ToString());
                        mainWriter.WriteAttributeString("SystemName", LFEDD.LFEDD.CorrectStringForMenuSN(menuItem.Name));
                        mainWriter.WriteStartElement("Name");

                        if (this.useIndexForRIDCreation == true)
                        {
                            if (parentRID == null)
                            {
                                menuRID = this.makeUniqueRIDStringFrom("M" + menuIndex.ToString());
                            }
                            else
                            {
                                menuRID = this.makeUniqueRIDStringFrom(parentRID + menuIndex.ToString());
                            }
                        }
                        else
                        {
                            menuRID = this.makeUniqueRIDStringFrom("M" + this.menueRIDCounter.ToString());
                        }
                        menuIndex += 100;

                        mainWriter.WriteAttributeString("RID", menuRID);
                        mainWriter.WriteCData((menuItem.Name));
                        this.writeResourceEntry(menuRID, menuItem.Name);
                        mainWriter.WriteEndElement();
                        // The counter advances before any recursion below, so a parent always gets
                        // a lower counter RID than its children.
                        this.menueRIDCounter++;
                        // Only one kind of content is written per item, in this precedence:
                        // parameter references, then All, then Range, then a submenu.
                        if (menuItem.HasParameterReferences)
                        {
                            for (int j = 0; j < menuItem.EntryCount; j++)
                            {
                                PDBEntry entry = menuItem.GetEntryByIndex(j);
                                // Number pairs give code and subcode directly. Hex pairs are
                                // converted the same way as index parameters, so a decimal value
                                // of 4096 gives 24575 - 4096 = 20479, matching the code numbers
                                // from writeIndexParamsToCodeList. Entries of other types are
                                // ignored.
                                if (entry is PDBPairOfNumbers)
                                {
                                    PDBPairOfNumbers pair = entry as PDBPairOfNumbers;
                                    mainWriter.WriteStartElement("Parameter");
                                    mainWriter.WriteAttributeString("CodeNumber", pair.FirstNumber.ToString());
                                    mainWriter.WriteAttributeString("Subcode", pair.SecondNumber.ToString());
                                    mainWriter.WriteEndElement();
                                }
                                else
                                {
                                    if (entry is PDBHexStringNumberPair)
                                    {
                                        PDBHexStringNumberPair pair = entry as PDBHexStringNumberPair;
                                        mainWriter.WriteStartElement("Parameter");
                                        mainWriter.WriteAttributeString("CodeNumber", Convert.ToString(24575 - pair.DecimalValueOfHexString));
                                        mainWriter.WriteAttributeString("Subcode", pair.Number.ToString());
                                        mainWriter.WriteEndElement();
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (menuItem.All)
                            {
                                // All covers code numbers 0 to 99999.
                                mainWriter.WriteStartElement("ParameterRange");
                                mainWriter.WriteAttributeString("MinIndex", "0");
                                mainWriter.WriteAttributeString("MaxIndex", "99999");
                                mainWriter.WriteEndElement();
                            }
                            else
                            {
                                if (menuItem.Range != null)
                                {
                                    mainWriter.WriteStartElement("ParameterRange");
                                    mainWriter.WriteAttributeString("MinIndex", menuItem.Range.FirstNumber.ToString());
                                    mainWriter.WriteAttributeString("MaxIndex", menuItem.Range.SecondNumber.ToString());
                                    mainWriter.WriteEndElement();
                                }
                                else
                                {
                                    if (menuItem.HasSubMenue)
                                    {
                                        this.writePDBMenue(menuItem.Menue, menuRID);
                                    }
                                }
                            }
                        }
                        mainWriter.WriteEndElement();
                    }
                }
            }
        }
        /// <summary>
        /// Writes each Params child of the redefine block as its own Codelist. Codes keep their
        /// plain code number with no parameter-set offset and get "_Rdf" in their RIDs, e.g.
        /// "C120_N_Rdf".
        /// </summary>
        private void writeRedefine()
        {
            mainWriter.WriteStartElement("Redefine");
            for (int i = 0; i < this.pdb.Redefine.ChildSegmentCount; i++)
            {
                PDBSegment_Params redefinedParams = this.pdb.Redefine.GetChildSegmentByIndex(i) as PDBSegment_Params;
                if (redefinedParams != null)
                {
                    mainWriter.WriteStartElement("Codelist");
                    for (int j = 0; j < redefinedParams.ChildSegmentCount; j++)
                    {
                        PDBSegment_Code code = redefinedParams.GetChildSegmentByIndex(j) as PDBSegment_Code;
                        if (code != null)
                        {
                                this.writeParameter(code, code.Code, "_Rdf");
                        }
                    }
                    mainWriter.WriteEndElement();
                }
            }
            mainWriter.WriteEndElement();
        }

        /// <summary>
        /// Adds one Entry to the string table. Callers write the same text as CDATA under the same
        /// RID in the main file, which pairs the two files.
        /// </summary>
        private void writeResourceEntry(string ridString, string resourceEntry)
        {
            this.resourceWriter.WriteStartElement("Entry");
            this.resourceWriter.WriteAttributeString("RID", ridString);
            this.resourceWriter.WriteCData(resourceEntry);
            this.resourceWriter.WriteEndElement();
        }
        /// <summary>
        /// Writes a select-text group as a named ParameterTemplate holding a SelectList. RIDs are
        /// "{IdName}_V_{key}", so every parameter naming this template through SelTxtRef shares one
        /// set of texts.
        /// </summary>
        private void writeSelTxtGroup(PDBSegment_TxtGroup txtGroup)
        {

            mainWriter.WriteStartElement("ParameterTemplate");
            mainWriter.WriteAttributeString("Name", txtGroup.IdName);

            mainWriter.WriteStartElement("SelectList");
            string ridString;
            int selTextKey;
            for (int i = 0; i < txtGroup.SelTxtCount; i++)
            {
                mainWriter.WriteStartElement("SelectText");
                selTextKey = txtGroup.GetSelTxtKey(i);
                ridString = this.makeUniqueRIDStringFrom(txtGroup.IdName + "_V_" + txtGroup.GetSelTxtKey(i));
                mainWriter.WriteAttributeString("RID", ridString);
                mainWriter.WriteAttributeString("Value", selTextKey.ToString());
                mainWriter.WriteCData(txtGroup.GetSelTxtByIndex(i).ToString());
                this.writeResourceEntry(ridString, txtGroup.GetSelTxtByIndex(i).ToString());
                mainWriter.WriteEndElement();
            }
            mainWriter.WriteEndElement();
            mainWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes the codes of an IF segment's THEN part, then those of its ELSE part, each in its
        /// own Codelist. A first scan checks for at least one code, so no empty Codelist is
        /// written; non-code children are skipped. Both parts use the caller's RID fragment.
        /// </summary>
        private void writeChildSegmentsOf(PDBSegment_IF PDBSegment_IF, string additionalRIDFragment)
        {
            bool haveCodes = false;
            for (int i = 0; i < PDBSegment_IF.ChildSegmentCount; i++)
            {
                if (PDBSegment_IF.GetChildSegmentByIndex(i) is PDBSegment_Code)
                {
                    haveCodes = true;
                    break;
                }
            }
            if (haveCodes)
            {
                mainWriter.WriteStartElement("Codelist");
                for (int i = 0; i < PDBSegment_IF.ChildSegmentCount; i++)
                {
                    PDBSegment_Code code = PDBSegment_IF.GetChildSegmentByIndex(i) as PDBSegment_Code;
                    if (code != null)
                        this.writeParameter(code, code.Code, additionalRIDFragment);
                }
                mainWriter.WriteEndElement();
            }
            if (PDBSegment_IF.ElseSegment != null)
            {
                haveCodes = false;
                for (int i = 0; i < PDBSegment_IF.ElseSegment.ChildSegmentCount; i++)
                {
                    if (PDBSegment_IF.ElseSegment.GetChildSegmentByIndex(i) is PDBSegment_Code)
                    {
                        haveCodes = true;
                        break;
                    }
                }
                if (haveCodes)
                {
                    mainWriter.WriteStartElement("Codelist");
                    for (int i = 0; i < PDBSegment_IF.ElseSegment.ChildSegmentCount; i++)
                    {
                        PDBSegment_Code code = PDBSegment_IF.ElseSegment.GetChildSegmentByIndex(i) as PDBSegment_Code;
                        if (code != null)
                            this.writeParameter(code, code.Code, additionalRIDFragment);
                    }
                    mainWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Writes select-text groups first and default parameter types second, all as
        /// ParameterTemplate elements. The Templates element appears only if at least one of the
        /// two collections has children.
        /// </summary>
        private void writeTemplates()
        {
            if ((this.pdb.SelTxtGroups != null &&
                 this.pdb.SelTxtGroups.ChildSegmentCount > 0) ||
                (this.pdb.DefaultParamTypes != null &&
                 this.pdb.DefaultParamTypes.ChildSegmentCount > 0))
            {
                int templateCounter = 0;
                mainWriter.WriteStartElement("Templates");

                if (this.pdb.SelTxtGroups != null && this.pdb.SelTxtGroups.ChildSegmentCount > 0)
                {
                    for (int i = 0; i < this.pdb.SelTxtGroups.ChildSegmentCount; i++)
                    {
                        PDBSegment_TxtGroup txtGroup = this.pdb.SelTxtGroups.GetChildSegmentByIndex(i) as PDBSegment_TxtGroup;
                        this.writeSelTxtGroup(txtGroup);
                        templateCounter++;
                    }
                }

                if (this.pdb.DefaultParamTypes != null && this.pdb.DefaultParamTypes.ChildSegmentCount > 0)
                {
                    for (int i = 0; i < this.pdb.DefaultParamTypes.ChildSegmentCount; i++)
                    {
                        // A parameter type is classed as String when its data type contains
                        // STRING, otherwise as LinearValue. Its elements come from
                        // writeParameterElements with code number 0 and no RID fragment.
                        PDBSegment_ParamType paramType = this.pdb.DefaultParamTypes.GetChildSegmentByIndex(i) as PDBSegment_ParamType;

                        mainWriter.WriteStartElement("ParameterTemplate");
                        mainWriter.WriteAttributeString("Name", paramType.IdName);
                        string parameterType = "LinearValue";
                        if (paramType.DataType.AsString.ToUpper().IndexOf("STRING") >= 0)
                        {
                            parameterType = "String";
                        }
                        this.writeParameterElements(paramType, parameterType, 0, "");
                        mainWriter.WriteEndElement();
                        templateCounter++;
                    }
                }
                mainWriter.WriteEndElement();
                if (templateCounter == 0)
                {
                    throw new ApplicationException("Could not write expected templates");
                }
            }
        }

        /// <summary>
        /// Each WriteFirst entry is written as a code and subcode pair. Entries are cast with as,
        /// so an entry of another type leaves pair null and throws on access.
        /// </summary>
        private void writeWriteFirst()
        {
            if (this.pdb.WriteFirst != null)
            {
                mainWriter.WriteStartElement("WriteFirst");
                for (int i = 0; i < this.pdb.WriteFirst.EntryCount; i++)
                {
                    PDBPairOfNumbers pair = this.pdb.WriteFirst.GetEntryByIndex(i) as PDBPairOfNumbers;
                    mainWriter.WriteStartElement("Parameter");
                    mainWriter.WriteAttributeString("CodeNumber", pair.FirstNumber.ToString());
                    mainWriter.WriteAttributeString("Subcode", pair.SecondNumber.ToString());
                    mainWriter.WriteEndElement();
                }
                mainWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Copies one SWID entry of the drive as an attribute of the same name, and only when the
        /// entry is present.
        /// </summary>
        private void writeSWID_x(string swid)
        {
            if (this.pdb.Drive.HasEntry(swid))
            {
                mainWriter.WriteAttributeString(swid, this.pdb.Drive.GetEntry(swid).AsString);
            }
        }

        /// <summary>
        /// Writes index parameters after the regular codes. determineIndexInfoList must run first,
        /// because it fills IndexObjectInfoList. Each index gets code number 24575 minus its
        /// decimal index, e.g. 4096 gives 20479. A single segment or an array becomes one
        /// Parameter. Anything else becomes a Record holding the sub-index zero parameter first,
        /// then the other sub-indexes in the order of NonZeroSubIndexSegments.Keys.
        /// </summary>
        private void writeIndexParamsToCodeList()
        {
            this.pdb.IndexParameters.determineIndexInfoList();
            foreach (string indexStartString in this.pdb.IndexParameters.IndexObjectInfoList.Keys)
            {
                IndexObjectInfo indexObjectInfo = this.pdb.IndexParameters.IndexObjectInfoList[indexStartString] as IndexObjectInfo;
                if (indexObjectInfo.HasSingleSegment)
                {
                    int correctedCodeNumber = 24575 - indexObjectInfo.SingleSegment.IndexAsDecimal;
                    this.writeIndex(indexObjectInfo.SingleSegment, correctedCodeNumber, "", false);
                }
                else if (indexObjectInfo.IsArray)
                {
                    // An array is written like a single segment: one Parameter built from
                    // SingleSegment.
                    int correctedCodeNumber = 24575 - indexObjectInfo.SingleSegment.IndexAsDecimal;
                    this.writeIndex(indexObjectInfo.SingleSegment, correctedCodeNumber, "", false);
                }
                else
                {
                    //write the surrounding record
                    int correctedCodeNumber = 0;
                    string indexNameString = "";
                    // The record's code number and comment come from the index segment itself when
                    // present. Otherwise they come from the entry at position 0 of the non-zero
                    // sub-index segments.
                    if (indexObjectInfo.SingleSegment != null)
                    {
                        correctedCodeNumber = 24575 - indexObjectInfo.SingleSegment.IndexAsDecimal;
                        indexNameString = indexObjectInfo.SingleSegment.Index;
                    }
                    else
                    {
                        PDBSegment_Index anyIndex = indexObjectInfo.NonZeroSubIndexSegments.GetByIndex(0) as PDBSegment_Index;
                        correctedCodeNumber = 24575 - anyIndex.IndexAsDecimal;
                        indexNameString = anyIndex.Index;
                    }
                    mainWriter.WriteComment("Index " + indexNameString);
                    mainWriter.WriteStartElement("Record");
                    mainWriter.WriteAttributeString("CodeNumber", correctedCodeNumber.ToString());

                    if (indexObjectInfo.HasSubIndexZeroSegment)
                    {
                        // With isSubIndex true, writeIndex emits SubcodeNumber instead of
                        // CodeNumber, so only the Record carries the code number. The RIDs still
                        // include it.
                        this.writeIndex(indexObjectInfo.SubIndexZeroSegment, correctedCodeNumber, "",true);
                    }
                    foreach (int i in indexObjectInfo.NonZeroSubIndexSegments.Keys)
                    {
                        this.writeIndex(indexObjectInfo.NonZeroSubIndexSegments[i] as PDBSegment_Index, correctedCodeNumber, "",true);
                    }
                    mainWriter.WriteEndElement();
                }
            }
        }
        /// <summary>
        /// Writes one Parameter for an index or sub-index, preceded by an XML comment naming it.
        /// The parameter type uses the same precedence as writeParameter, and the remaining
        /// children come from writeParameterElements.
        /// </summary>
        private void writeIndex(PDBSegment_Index index, int correctedCodeNumber, string additionalRIDFragment,bool isSubIndex)
        {
            if (isSubIndex)
            {
                mainWriter.WriteComment("SubIndex " + index.SubIndex);
            }
            else
            {
                mainWriter.WriteComment("Index " + index.Index);
            }

            mainWriter.WriteStartElement("Parameter");

            if (isSubIndex)
            {
                mainWriter.WriteAttributeString("SubcodeNumber", index.SubIndexAsDecimal.ToString());
            }
            else
            {
                mainWriter.WriteAttributeString("CodeNumber", correctedCodeNumber.ToString());
            }

            string parameterType = "LinearValue";
            if (index.SelTxtCount > 0 || index.HasSelTxtRef)
            {
                parameterType = "AllowedValueList";
            }
            else if (index.BitTxtCount > 0 || (index.BitCoded != null && index.BitCoded.AsString.Equals("1")))
            {
                parameterType = "Bitfield";
            }
            else if (index.GetOwnOrReferencedEntry("DataType").AsString.ToUpper().IndexOf("STRING") >= 0)
            {
                parameterType = "String";
            }
            mainWriter.WriteAttributeString("ParameterType", parameterType);

            mainWriter.WriteStartElement("Template");
            mainWriter.WriteAttributeString("Name", index.ParamType.AsString);
            mainWriter.WriteEndElement();
            if (index.HasSelTxtRef)
            {
                mainWriter.WriteStartElement("Template");
                mainWriter.WriteAttributeString("Name", index.SelTxtRef.AsString);
                mainWriter.WriteEndElement();
            }

            mainWriter.WriteStartElement("ParameterName");
            // RIDs look like "C20479_N" for an index and "C20479_NS2" for sub-index 2 when no
            // fragment is given.
            string ridString = Convert.ToString(correctedCodeNumber) + "_N" + additionalRIDFragment;
            if (isSubIndex)
            {
                ridString = this.makeUniqueRIDStringFrom("C" + ridString + "S" + index.SubIndexAsDecimal);
            }
            else
            {
                ridString = this.makeUniqueRIDStringFrom("C" + ridString);
            }
            mainWriter.WriteAttributeString("RID", ridString);
            // Name fallback order: the sub-index text, then text 0, then a generated label such as
            // "Index {Index} S2". Null and empty texts both count as missing.
            string parameterNameString="";
            if (isSubIndex)
            {
                parameterNameString = index.GetText(index.SubIndexAsDecimal);
            }
            if (parameterNameString == null || parameterNameString.Equals(string.Empty))
            {
                parameterNameString = index.GetText(0);
            }
            if (parameterNameString == null || parameterNameString.Equals(string.Empty))
            {
                if (isSubIndex)
                {
                    parameterNameString = "Index " + index.Index + " S" + index.SubIndexAsDecimal;
                }
                else
                {
                    parameterNameString = "Index " + index.Index;
                }
            }
            mainWriter.WriteCData(parameterNameString);
            mainWriter.WriteEndElement();
            this.writeResourceEntry(ridString,parameterNameString);
            this.writeParameterElements(index, parameterType, correctedCodeNumber, additionalRIDFragment);
            mainWriter.WriteEndElement();
        }

        /// <summary>
        /// Holds the mask, operator and key of one IF condition in the shortened form written to
        /// BaseDeviceSpecific. The parameterless constructor leaves all three fields null.
        /// </summary>
        public class EKZCondition
        {
            public string FirstExpression;
            public string Operator;
            public string SecondExpression;

            public EKZCondition()
            {
            }
            /// <summary>
            /// Accepts only a first expression starting with MASK(DRIVE.SWID_B[0], or
            /// MASK(DRIVE.SWID_F[0], in any letter case, and only the operators == and !=. Anything
            /// else throws ApplicationException. It keeps 14 characters of the first expression
            /// from offset 23 and 14 characters of the second expression from offset 1. A shorter
            /// expression throws ArgumentOutOfRangeException.
            /// </summary>
            public EKZCondition(PDBSegment_IF pdbSegmentIf)
            {
                if (pdbSegmentIf.FirstExpression.ToUpper().StartsWith("MASK(DRIVE.SWID_B[0],")||
                    pdbSegmentIf.FirstExpression.ToUpper().StartsWith("MASK(DRIVE.SWID_F[0],"))
                {
                    this.FirstExpression = pdbSegmentIf.FirstExpression.Substring(23, 14);
                }
                else
                {
                    throw new ApplicationException("Unexpected first expression in IF statement");
                }

                if (pdbSegmentIf.Operator.Equals("!=") || pdbSegmentIf.Operator.Equals("=="))
                {
                    this.Operator = pdbSegmentIf.Operator;
                }
                else
                {
                    throw new ApplicationException("Unexpected operator in IF statement");
                }
                this.SecondExpression = pdbSegmentIf.SecondExpression.Substring(1, 14);
            }
            /// <summary>
            /// Equal by value: all three fields must match exactly and case-sensitively. The
            /// argument's fields must not be null.
            /// </summary>
            public bool IsIdenticalWith(EKZCondition ekzCondition)
            {
                if (ekzCondition.FirstExpression.Equals(this.FirstExpression) &&
                    ekzCondition.Operator.Equals(this.Operator) &&
                    ekzCondition.SecondExpression.Equals(this.SecondExpression))
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Compares the stored fields directly with the segment's own expression strings and
            /// operator, without the shortening the constructor applies.
            /// </summary>
            public bool FitsToSegment(PDBSegment_IF pdbSegmentIf)
            {
                if (pdbSegmentIf.FirstExpression.Equals(this.FirstExpression) &&
                    pdbSegmentIf.Operator.Equals(this.Operator) &&
                    pdbSegmentIf.SecondExpression.Equals(this.SecondExpression))
                {
                    return true;
                }
                return false;
            }
        }
    }
}
