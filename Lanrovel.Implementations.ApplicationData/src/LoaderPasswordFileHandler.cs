using System;
using System.Linq;
using Lanrovel.Engineering;

namespace Lanrovel.Implementations.ApplicationData
{
    /// <summary>
    /// Reads the loader password a loader archive carries among its safety files (Loader.pwd, the
    /// bytes the safety password calculation gave); HandlerState is false where the archive cannot
    /// be read.
    /// </summary>
    internal class LoaderPasswordFileHandler
    {
        public LoaderPasswordFileHandler(string fileName)
        {
            try
            {
                var archive = ApplicationArchiveHandler.OpenLoaderArchive(fileName);
                if (archive == null)
                {
                    return;
                }

                var file = archive.GetFiles(true).FirstOrDefault(item => string.Equals(item.Name, ApplicationArchiveHandler.LoaderPasswordFileName, StringComparison.OrdinalIgnoreCase));
                if (file != null)
                {
                    using (var stream = file.OpenRead())
                    {
                        Password = ApplicationArchiveHandler.ReadAll(stream);
                    }
                }

                HandlerState = true;
            }
            catch (Exception)
            {
                HandlerState = false;
            }
        }

        public bool HandlerState { get; }

        public byte[] Password { get; }
    }
}
