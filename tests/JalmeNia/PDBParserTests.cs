/*
 * Runs PDBParser on small files written to a temporary folder and checks the segment tree it
 * returns, its success flag, and the log it writes into that folder. xUnit builds a new instance
 * for each test. Each test therefore gets its own folder, created in the constructor and deleted
 * with its contents in Dispose.
 */
using System;
using System.IO;
using JalmeNia;
using Xunit;

namespace Lanrovel.Tests.JalmeNia
{
    public class PDBParserTests : IDisposable
    {
        /// <summary>
        /// A GUID in "N" form makes the folder name unique for each instance.
        /// </summary>
        private readonly string directory = Path.Combine(Path.GetTempPath(), "pdb-" + Guid.NewGuid().ToString("N"));

        public PDBParserTests()
        {
            Directory.CreateDirectory(directory);
        }

        public void Dispose()
        {
            Directory.Delete(directory, true);
        }

        private FileInfo Write(string name, string content)
        {
            var file = new FileInfo(Path.Combine(directory, name));
            // Each "|" becomes a newline, so a whole PDB can be written as one string.
            File.WriteAllText(file.FullName, content.Replace("|", "\n"));
            return file;
        }

        private string Log(PDBParser parser)
        {
            // Reads the log of the last Read or ReadFBB from the path and name the parser reports.
            return File.ReadAllText(Path.Combine(parser.PathOfLastLogFile, parser.NameOfLastLogFile));
        }

        [Fact]
        public void ParsesSegmentTreeAndLogsTheCodeWithAnUnknownTemplate()
        {
            var file = Write("small.pdb",
                "Header|{|Id=4711|Name=Test drive|}|Drive|{|Name=Test drive|SWID_B=93CAI.E.12.01.00|}|" +
                "DefaultParamTypes|{|ParamType 000|{|DataType=INTEGER32|Val=0;0|}|}|" +
                "SelTxtGroups|{|SelTxtGroup OnOff|{|SelTxt=0;Off|SelTxt=1;On|}|}|" +
                "Params|{|Code 12|{|ParamType=000|Txt=0;Acceleration|}|" +
                "Code 13|{|ParamType=999|SelTxtRef=OnOff|}|" +
                "IF (Mask(Drive.SWID_B[0], \"xxxxxxxxxxxxxx\") == \"93CAIxxxxxxxxx\")|{|Code 14|{|ParamType=000|}|}|}|");
            var parser = new PDBParser();

            PDB pdb = parser.Read(file, directory);

            Assert.True(parser.LastParsingSuccessful);
            // The log is named after the PDB, so small.pdb gives small.log.
            Assert.Equal("small.log", parser.NameOfLastLogFile);
            // The main revision is the "12" taken from the SWID_B entry of the Drive segment.
            Assert.Equal("12", pdb.Drive.SWIdB.SWRevisionMain);
            var code12 = (PDBSegment_Code)pdb.Params.GetChildSegment(12);
            Assert.Equal("Acceleration", code12.GetText(0));
            // Code 12 has no DataType of its own and takes INTEGER32 from ParamType 000.
            Assert.Equal("INTEGER32", code12.GetOwnOrReferencedEntry("DataType").AsString);
            var condition = (PDBSegment_IF)pdb.Params.GetConditionedChildSegmentByIndex(0);
            Assert.Equal("==", condition.Operator);
            // Code 14 sits under the IF segment, the first conditioned child of Params, not among
            // its plain children.
            Assert.IsType<PDBSegment_Code>(condition.GetChildSegment(14));
            var group = (PDBSegment_TxtGroup)pdb.SelTxtGroups.GetChildSegment("OnOff");
            // Only Code 13 refers to OnOff, through SelTxtRef.
            Assert.Single(group.RelatedParameters);

            // The single error is Code 13's ParamType 999, which matches nothing in
            // DefaultParamTypes.
            Assert.Equal(1, pdb.RecentValidateResult.CountOfAllIncludedErrors);
            string log = Log(parser);
            Assert.Contains("Error   |       | PDB.PDB.Params.Code 13 references the unknown ParamType '999'", log);
            Assert.Contains(" 1 total error(s)", log);
            Assert.Equal(0, pdb.Params.GetChildSegment(13).CreatePDBTreeNode(false).ImageIndex);
        }

        [Fact]
        public void ReadsTheFunctionBlocksOfAnFBBAgainstItsPDB()
        {
            var parser = new PDBParser();
            PDB pdb = parser.Read(Write("base.pdb", "Drive|{|Name=Base|}|"), directory);

            FBB fbb = parser.ReadFBB(Write("base.fbb", "FB Mixer|{|BaseName=Mix|FBNumber=3/1|Parameters|{|#12/0|}|}|"), null, null, pdb, directory);

            Assert.True(parser.LastParsingSuccessful);
            var block = (FBBSegment_FB)fbb.GetChildSegment("FB Mixer");
            // FBNumber=3/1 is parsed as a pair of numbers whose first number is 3.
            Assert.Equal(3, ((PDBPairOfNumbers)block.FBNumber).FirstNumber);
            // The only entry of Parameters, "#12/0", is fetched with GetEntry(1).
            Assert.Equal(12, ((PDBPairOfNumbers)block.Parameters.GetEntry(1)).FirstNumber);
        }

        [Fact]
        public void StopsAtAMalformedLineAndLogsItsLineNumber()
        {
            var file = Write("broken.pdb", "Params|{|Code x|{|}|}|");
            var parser = new PDBParser();

            parser.Read(file, directory);

            Assert.False(parser.LastParsingSuccessful);
            Assert.Contains("FATAL   |       | Unexpected line 'Code x' in PDB line 3", Log(parser));
        }

        [Fact]
        public void ClosesTheLogOfAFileThatCannotBeOpened()
        {
            var parser = new PDBParser();

            // The file does not exist, yet Read returns normally and the log still ends with one
            // fatal error.
            parser.Read(new FileInfo(Path.Combine(directory, "missing.pdb")), directory);

            Assert.False(parser.LastParsingSuccessful);
            Assert.Contains(" 1 FATAL error(s)", Log(parser));
        }
    }
}
