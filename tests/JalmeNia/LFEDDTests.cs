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

            Assert.Equal("<StringTable><Entry RID=\"M0\"><![CDATA[Mess-Bereich]]></Entry><Entry RID=\"C12_N\"><![CDATA[Speed]]></Entry></StringTable>",
                strings.OuterXml);
            Assert.Equal("Mess_Bereich", lfedd.XmlDocument.SelectSingleNode("//SubMenu/@SystemName").Value);
        }
    }
}
