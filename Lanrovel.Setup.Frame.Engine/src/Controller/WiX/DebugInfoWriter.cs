/*
 * Writes diagnostic output to the user temp folder: a copy of the given config file as
 * bootstrapperInfo.xml and a payload.txt listing the paths of all files under the working folder,
 * one per line in UTF-8. Failures inside the main block are reported through the optional log
 * delegate instead of propagating.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

using Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Frame.Engine.Controller.WiX
{
    public class DebugInfoWriter
    {
        public DebugInfoWriter(Action<string, LogLevelType> logDelegate)
        {
            // The temp path is resolved once here, and all output of this instance goes there.
            tempPath = Path.GetTempPath();
            log = logDelegate;
        }

        public void CreateDebugOutputInTemp(string workingFolder, string configFilePath)
        {
            // Blank arguments skip the whole output silently, without a log entry.
            if (string.IsNullOrWhiteSpace(workingFolder) || string.IsNullOrWhiteSpace(configFilePath))
                return;

            try
            {
                log?.Invoke(string.Format(WiXTextData.LogMessageCreateDebugFile, tempPath), LogLevelType.Info);
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }

                var xmlDestFilePath = Path.Combine(tempPath, XmlSourceFile);
                // File.Copy without the overwrite flag throws if the target exists, so an older
                // copy is removed first.
                if (File.Exists(xmlDestFilePath))
                {
                    File.Delete(xmlDestFilePath);
                }
                File.Copy(configFilePath, xmlDestFilePath);

                var payloadDestFilePath = Path.Combine(tempPath, PayloadFile);

                using (var writer = File.OpenWrite(payloadDestFilePath))
                {
                    // Recursive search, so files in every subfolder are listed, each as a full
                    // path built from workingFolder.
                    var dirs = Directory.GetFiles(workingFolder, "*.*", SearchOption.AllDirectories);
                    foreach (var dir in dirs)
                    {
                        var buffer = Encoding.UTF8.GetBytes($"{dir}{Environment.NewLine}").ToArray();
                        writer.Write(buffer, 0, buffer.Length);
                    }

                    writer.Flush();
                }
            }
            catch (Exception e)
            {
                // IO and access errors end up here and are written as error-level log text instead
                // of being thrown to the caller.
                log?.Invoke(string.Format(WiXTextData.LogMessageDebugInfoError, e), LogLevelType.Error);
            }
        }

        private const string PayloadFile = "payload.txt";
        private const string XmlSourceFile = "bootstrapperInfo.xml";
        private readonly Action<string, LogLevelType> log;
        private readonly string tempPath;
    }
}
