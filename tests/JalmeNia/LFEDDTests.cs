/*
 * Tests LFEDD on small device descriptions written to temporary files. Each test loads a file,
 * gives its submenus system names with RenewMenueSN, and checks the document or the string table
 * that ExportStrings builds.
 */
using System.IO;
using Xunit;

namespace Lanrovel.Tests.JalmeNia
{
    public class LFEDDTests
    {
        [Fact]
        public void ExportsTheRidTextsOfALoadedFileAndNamesItsSubMenus()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<DeviceDescription><SubMenu><Name RID=\"M0\"><![CDATA[Mess-Bereich]]></Name>" +
                "<Parameter><ParameterName RID=\"C12_N\"><![CDATA[Speed]]></ParameterName></Parameter></SubMenu></DeviceDescription>");
            var lfedd = new LFEDD.LFEDD();

            lfedd.LoadFrom(new FileInfo(path));
            lfedd.RenewMenueSN();
            var strings = lfedd.ExportStrings();
            File.Delete(path);

            // ExportStrings collects one Entry per element that carries an RID, in document order,
            // and keeps its CDATA text. The submenu name M0 therefore comes before the parameter
            // name C12_N.
            Assert.Equal("<StringTable><Entry RID=\"M0\"><![CDATA[Mess-Bereich]]></Entry><Entry RID=\"C12_N\"><![CDATA[Speed]]></Entry></StringTable>",
                strings.OuterXml);
            // The system name is the submenu's name with its hyphen turned into an underscore:
            // Mess-Bereich becomes Mess_Bereich.
            Assert.Equal("Mess_Bereich", lfedd.XmlDocument.SelectSingleNode("//SubMenu/@SystemName").Value);
        }

        [Fact]
        public void ASubMenuThatBeginsWithACommentIsLeftUnnamedAndTheOthersAreNamed()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<DeviceDescription><SubMenu><!-- inputs --><Name><![CDATA[Inputs]]></Name></SubMenu>" +
                "<SubMenu><Name><![CDATA[Motor data]]></Name></SubMenu></DeviceDescription>");
            var lfedd = new LFEDD.LFEDD();

            lfedd.LoadFrom(new FileInfo(path));
            lfedd.RenewMenueSN();
            File.Delete(path);

            // Only the second submenu is named, its space becoming an underscore (Motor data
            // becomes Motor_data). The first submenu opens with a comment and gets no SystemName,
            // as the count of one shows.
            Assert.Equal("Motor_data", lfedd.XmlDocument.SelectSingleNode("//SubMenu/@SystemName").Value);
            Assert.Equal(1, lfedd.XmlDocument.SelectNodes("//SubMenu/@SystemName").Count);
        }
    }
}
