using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The program finds its custom tabs (the Custom folder) and their schemas, and the IPC add-in its motion pages (the
    /// MotionControls folder), next to its exe (Application.StartupPath), which under the tests is the runner's folder:
    /// the program's own ones, from its folder, are put there before it starts.
    /// </summary>
    public partial class ProgramSession
    {
        private static void PutCustomTabsBesideRunner(string programDirectory)
        {
            var custom = Path.Combine(programDirectory, "Custom");
            var files = Directory.GetFiles(custom, "*", SearchOption.AllDirectories)
                .Concat(Directory.GetFiles(Path.Combine(programDirectory, "MotionControls")))
                .Concat(new[] { "UI_Description.xsd", "ParameterList.xsd" }.Select(schema => Path.Combine(programDirectory, schema)));
            foreach (var file in files)
            {
                var target = Path.Combine(Application.StartupPath, file.Substring(programDirectory.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
        }
    }
}
