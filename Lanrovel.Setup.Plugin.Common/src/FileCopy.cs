/*
 * Recursively copies a directory tree, overwriting existing files and logging each copied file
 * through the setup config under the owning plugin's name.
 */
using System.IO;
using System.Linq;
using Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Plugin.Common
{
    public class FileCopy
    {
        private readonly IPlugin sender;

        public FileCopy(IPlugin sender)
        {
            this.sender = sender;
        }

        public string TempLanrovelFolder => Path.Combine(Path.GetTempPath(), "Lanrovel");
        
        public void CopyDir(string source, string target, ISetupConfig config)
        {
            // A missing source is skipped without logging or error.
            if(!Directory.Exists(source)) return;
            
            config.LogMsg(sender, LogMessages.CopyFromAToB, LogLevelType.Information, source, target);

            if(!Directory.Exists(target))
            {
                Directory.CreateDirectory(target);
            }

            foreach(string file in Directory.GetFiles(source))
            {
                string fileName = Path.GetFileName(file);
                string destFile = Path.Combine(target, fileName);
                // Overwrite is on, so files already in the target are replaced.
                File.Copy(file, destFile, true);
                config.LogMsg(sender, LogMessages.CopiedFileFromAToB, LogLevelType.Information, file, destFile);
            }

            foreach(string directory in Directory.GetDirectories(source))
            {
                // The last path segment, such as bin for a subfolder ending in src\bin, names the
                // matching folder under target, and the recursion repeats the copy there.
                var dName = directory.Split(new [] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }, System.StringSplitOptions.RemoveEmptyEntries).Last();
                CopyDir(directory, Path.Combine(target, dName), config);
            }
        }
    }
}
