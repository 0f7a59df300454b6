// Stand-in for Windows Explorer (explorer.exe), which this machine has not: the bus servers' log control (205) and
// the setup's finish page (033) start it with a folder to show that folder. It shows a plain window titled with
// the folder, listing the folder's entries (its folders, then its files, by name).
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Explorer
{
    /// <summary>The stand-in's start: one window on the folder of its command line.</summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            // Explorer takes its whole command line as the folder: a folder with spaces comes as several arguments.
            var folder = string.Join(" ", args);
            var entries = Directory.Exists(folder)
                ? Directory.GetDirectories(folder).OrderBy(entry => entry).Concat(Directory.GetFiles(folder).OrderBy(entry => entry))
                : Enumerable.Empty<string>();
            var list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
            list.Items.AddRange(entries.Select(Path.GetFileName).ToArray<object>());
            var window = new Form { Text = folder, Width = 640, Height = 480 };
            window.Controls.Add(list);
            Application.Run(window);
        }
    }
}
