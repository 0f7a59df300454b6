/*
 * Bundles one device application: the LDA and the created flag are fixed at construction, while
 * the file, parameter set and loader configuration are assigned by callers afterwards and stay
 * null until then.
 */
using Lanrovel.Model.DeviceApplication;
using ElviLia;
using System.IO;

namespace Lanrovel.Implementations.DeviceApplicationBuilder.Model
{
    public class DeviceApplication : IDeviceApplication
    {
        public DeviceApplication(LDA lda, bool created)
        {
            this.Lda = lda;
            this.Created = created;
        }

        public FileInfo File { get; set; }

        public IParameterset Parameterset { get; set; }

        public ILoaderConfiguration LoaderConfiguration { get; set; }

        public LDA Lda { get; private set; }
        public bool Created { get; private set; }

        /// <summary>
        /// Every instance returns these same fixed file names.
        /// </summary>
        public string SafetyParameterSetFileName => "SafetyParameters.bin";
        public string SafetyDownloadPasswordFileName => "SafePWD.pwd";
        public string SafetyLoaderPasswordFileName => "Loader.pwd";
    }
}
