/*
 * Exposes an XmlDocument as an ILoaderConfiguration; it keeps the same reference, so changes made
 * through Document reach the caller's document.
 */
using Lanrovel.Model.DeviceApplication;
using System.Xml;

namespace Lanrovel.Implementations.DeviceApplicationBuilder.Model
{
    public class LoaderConfiguration : ILoaderConfiguration
    {
        private readonly XmlDocument document;

        public LoaderConfiguration(XmlDocument document)
        {
            this.document = document;
        }
        public XmlDocument Document => document;
    }
}
